/*
 * Builds the definition of table AXP_ArtXPan: six non-nullable columns linking an ART_Artykuly row
 * to a PAN_Panstwa row. Besides the clustered primary key on AXP_ID, it defines a nonclustered
 * two-column index and one foreign key for each linking column.
 */
using System.Data.SqlClient;


namespace GarleVia
{
    public class T_AXP
    {
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            
            dbTable._Name = "AXP_ArtXPan";

            //KOLUMNY
            DBColumn dbColumn = new DBColumn();
			
			dbColumn = new DBColumn();
			dbColumn._name = "AXP_ID";
			dbColumn._type = DBTypes.INT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "AXP_ARTID";
			dbColumn._type = DBTypes.INT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "AXP_PANID";
			// AXP_PANID is SMALLINT while AXP_ARTID is INT; each must match the type of the column
			// its foreign key references.
			dbColumn._type = DBTypes.SMALLINT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "AXP_VATNr";
			dbColumn._type = DBTypes.TINYINT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "AXP_VATZakupuNr";
			dbColumn._type = DBTypes.TINYINT;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 
			
			dbColumn = new DBColumn();
			dbColumn._name = "AXP_Timestamp";
			dbColumn._type = DBTypes.TIMESTAMP;
			dbColumn._is_nullable = false;
			dbTable.AddColumn(dbColumn); 			
    
			DBIndex dbIndex = new DBIndex();
			
			dbIndex = new DBIndex();
			// No unique or clustered flag is set, so this index keeps the DBIndex defaults for
			// those flags.
			dbIndex._name = "IX_AXP_ARTIDPANID";
			
			// Key numbers 1 and 2 fix the column order in the index: AXP_ARTID first, then
			// AXP_PANID.
			dbIndex.AddField(1, "AXP_ARTID", false, false);		
			dbIndex.AddField(2, "AXP_PANID", false, false);		
			dbTable.AddIndex(dbIndex);  		
			
			dbIndex = new DBIndex();
			dbIndex._name = "PK_AXP_ArtXPan";
			dbIndex._is_unique = true;					
			dbIndex._is_primary_key = true;
			dbIndex._is_clustered = true;
			dbIndex._is_constraint = true;
			dbIndex.AddField(1, "AXP_ID", false, false);		
			dbTable.AddIndex(dbIndex);  		
			
					
			DBCheckConstraint dbCheck = new DBCheckConstraint();
			
			
			DBForeignKey dbFK = new DBForeignKey();
			
			// Each foreign key names a column of this table together with the table and column its
			// values must exist in.
			dbFK = new DBForeignKey();
			dbFK._name = "FK_AXP_ArtXPan_PAN_Panstwa";
			dbFK._parent_column = "AXP_PANID";
			dbFK._referenced_object = "PAN_Panstwa";
			dbFK._referenced_column = "PAN_ID";
			dbTable.AddForeignKey(dbFK);
			
			dbFK = new DBForeignKey();
			dbFK._name = "FK_CD_AXP_ArtXPan_ART_Artykuly";
			dbFK._parent_column = "AXP_ARTID";
			dbFK._referenced_object = "ART_Artykuly";
			dbFK._referenced_column = "ART_ID";
			dbTable.AddForeignKey(dbFK);
						    
					
			return(dbTable);
        }        //CreateTable(...)
        
    }    //public class T_AXP
}    //namespace GarleVia
